/*
 * Drives Lourenco's standing forward attack. Entry locks control, adds 10 to Gana and clears the
 * hit flag. On the FrameImpulso frame a forward impulse with friction starts and the blade sound
 * plays. On FrameControlavel control returns, and at animation end physics is zeroed before
 * switching to Gingando. Hits reported through OnAcertandoCorpo are turned into blood sparks on
 * the next Update or in Finalizar. All frame thresholds come from Constantes.Lourenco.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoTrafFrenteEmPe : EstadoPersonagem
    {
        /// <summary>
        /// The hit flag and the stored detection are shared between OnAcertandoCorpo and
        /// InserirSangue. The flag stays set only until the next spark is spawned.
        /// </summary>
        private bool acertouCorpo;
        private DeteccaoColisoesAtaque deteccaoColisoesAtaque;

        public EstadoTrafFrenteEmPe(Personagem personagem) : base("TrafFrenteEmPe", "BotaoFrente", personagem)
        {
        }

        /// <summary>
        /// Each property reads Constantes.Lourenco on every access. The frame values are compared
        /// to frameAtual by exact equality, so each one fires on a single frame.
        /// </summary>
        private float Atrito { get { return Constantes.Lourenco.Float("TrafFrenteEmPe.Atrito"); } }
        private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("TrafFrenteEmPe.ImpulsoHorizontal"); } }
        private int PrimeiroFrameCancel { get { return Constantes.Lourenco.Int("TrafFrenteEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.Lourenco.Int("TrafFrenteEmPe.UltimoFrameCancel"); } }
        private int FrameImpulso { get { return Constantes.Lourenco.Int("TrafFrenteEmPe.FrameImpulso"); } }
        private int FrameControlavel { get { return Constantes.Lourenco.Int("TrafFrenteEmPe.FrameControlavel"); } }

        public override bool DeAtaque { get { return true; } }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("060", 3),
                new FalaEstado("063", 3),
                new FalaEstado("067", 3)
            };
        }

        /// <summary>
        /// Both bounds are exclusive. For example, with PrimeiroFrameCancel 5 and UltimoFrameCancel
        /// 10, only frames 6 through 9 allow a cancel.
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
                "DefenderAbaixado",
                "DefenderEmPe",
                "Abaixar",
                "AndarFrente",
                "AndarTras"
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            // Gana grows by 10 each time the attack starts, whether or not it connects.
            personagem.Gana += 10;
            acertouCorpo = false;
        }

        /// <summary>
        /// Calling InserirSangue here means a hit registered after the last Update still gets its
        /// blood spark when the state ends.
        /// </summary>
        public override void Finalizar()
        {
            InserirSangue();
        }

        public override void Update(int frameAtual)
        {
            InserirSangue();

            // The impulse is not applied on entry but only once frameAtual equals FrameImpulso.
            // Physics updates before that frame run with whatever was last applied.
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Facão_teste2").Play();
            }

            personagem.AtualizarFisica();
            if (frameAtual == FrameControlavel)
                personagem.EstaControlavel = true;
            if (AnimacaoChegouAoFim())
            {
                // Physics is zeroed before the switch so the attack's slide does not continue into
                // Gingando.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }

        /// <summary>
        /// Clearing the flag before inserting makes each registered hit produce exactly one spark,
        /// placed at the stored collision area.
        /// </summary>
        private void InserirSangue()
        {
            if (acertouCorpo)
            {
                acertouCorpo = false;
                telaLuta.InserirSpark(new Sangue(deteccaoColisoesAtaque.AreaColisao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            }
        }

        /// <summary>
        /// Only records the hit. The spark is spawned later by InserirSangue, from Update or
        /// Finalizar.
        /// </summary>
        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            acertouCorpo = true;
            this.deteccaoColisoesAtaque = deteccaoColisoesAtaque;
        }
    }
}
