/*
 * Runs Lucy's standing forward attack. Entry locks control, corrects her facing, adds 10 to Gana
 * and clears the hit flag. On the configured frames it plays a swing sound, spawns two
 * FerraoEscorpiaoFrente sparks (the first with the "Chamas" sound), and returns control. The state
 * switches to Gingando at animation end. Hits are recorded by OnAcertandoCorpo, which also sets
 * the adversary burning, and turned into blood sparks on the next Update or in Finalizar.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoTrafFrenteEmPe : EstadoPersonagem
    {
        /// <summary>
        /// These fields are shared by OnAcertandoCorpo, which sets them, and InserirSangue, which
        /// consumes them. The flag is cleared once the spark is spawned.
        /// </summary>
        private bool acertouCorpo;
        private DeteccaoColisoesAtaque deteccaoColisoesAtaque;

        public EstadoTrafFrenteEmPe(Personagem personagem) : base("TrafFrenteEmPe", "BotaoFrente", personagem)
        {
        }

        private int PrimeiroFrameCancel { get { return Constantes.Lucy.Int("TrafFrenteEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.Lucy.Int("TrafFrenteEmPe.UltimoFrameCancel"); } }
        private int FrameSom { get { return Constantes.Lucy.Int("TrafFrenteEmPe.FrameSom"); } }
        private int FrameControlavel { get { return Constantes.Lucy.Int("TrafFrenteEmPe.FrameControlavel"); } }
        private int FrameEfeito1 { get { return Constantes.Lucy.Int("TrafFrenteEmPe.FrameEfeito1"); } }
        private int FrameEfeito2 { get { return Constantes.Lucy.Int("TrafFrenteEmPe.FrameEfeito2"); } }

        public override bool DeAtaque { get { return true; } }

        /// <summary>
        /// Both bounds are exclusive. For example, with 8 and 14 configured, frames 9 through 13
        /// can be cancelled.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return (frame > PrimeiroFrameCancel) && (frame < UltimoFrameCancel);
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "Agarrar",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "DefenderAbaixada",
                "DefenderEmPe",
                "Abaixar",
                "AndarFrente",
                "AndarTras"
            };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("063", 2),
                new FalaEstado("064", 2)
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            // Gana rises by 10 on every start of the attack, hit or miss.
            personagem.Gana += 10;
            acertouCorpo = false;
        }

        /// <summary>
        /// A hit recorded after the last Update still produces its blood spark when the state is
        /// left.
        /// </summary>
        public override void Finalizar()
        {
            InserirSangue();
        }

        public override void Update(int frameAtual)
        {
            InserirSangue();

            // Each timing value is read from Constantes.Lucy and matched exactly, so every effect
            // fires once per run of the attack.
            if (frameAtual == FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            if (frameAtual == FrameEfeito1)
            {
                // The two sparks differ only in the boolean passed, true on FrameEfeito1 and false
                // on FrameEfeito2.
                telaLuta.InserirSpark(new FerraoEscorpiaoFrente(personagem, true), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Chamas").Play();
            }
            if (frameAtual == FrameEfeito2)
                telaLuta.InserirSpark(new FerraoEscorpiaoFrente(personagem, false), PosicaoNaCamada.Frente);

            // Nothing here applies physics itself, so AtualizarFisica advances whatever parameters
            // were last applied to the character.
            personagem.AtualizarFisica();

            if (frameAtual == FrameControlavel)
                personagem.EstaControlavel = true;
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }

        /// <summary>
        /// One spark per recorded hit, placed at the stored collision area and oriented by her
        /// facing.
        /// </summary>
        private void InserirSangue()
        {
            if (acertouCorpo)
            {
                acertouCorpo = false;
                telaLuta.InserirSpark(new Sangue(deteccaoColisoesAtaque.AreaColisao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            }
        }

        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            acertouCorpo = true;
            this.deteccaoColisoesAtaque = deteccaoColisoesAtaque;

            // This is an assignment, not an addition, so each body hit resets the adversary's
            // FramesPegandoFogoRoxo to 30 rather than stacking.
            adversario.FramesPegandoFogoRoxo = 30;
        }
    }
}
