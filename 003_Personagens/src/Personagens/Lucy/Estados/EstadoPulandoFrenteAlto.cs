/*
 * High forward jump: entry spawns a takeoff or wall-jump spark, turns control on and grounding
 * off, applies the impulses and gravity, and plays a sound. Each update advances physics and, once
 * Y reaches AlturaChao, goes to "Pousando" with a landing spark and sound. The listed air actions
 * include wall jumps from either side.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoPulandoFrenteAlto : EstadoPersonagem
    {
        public EstadoPulandoFrenteAlto(Personagem personagem)
            : base("PulandoFrenteAlto", "Pular01Alto", personagem) { }

        private float Gravidade { get { return Constantes.Lucy.Float("PulandoFrenteAlto.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.Lucy.Float("PulandoFrenteAlto.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.Lucy.Float("PulandoFrenteAlto.ImpulsoVertical"); } }
        private float MultiplicadorDash { get { return Constantes.Lucy.Float("PulandoFrenteAlto.MultiplicadorDash"); } }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            IList<FalaEstado> falaEstados = new List<FalaEstado>();
            falaEstados.Add(new FalaEstado("014", 2));
            return falaEstados;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            ICollection<string> idsProximasAcoesPossiveis = new List<string>();
            idsProximasAcoesPossiveis.Add("Especial2NoAr");
            idsProximasAcoesPossiveis.Add("TrafBaixoNoAr");
            idsProximasAcoesPossiveis.Add("TrafFrenteNoAr");
            idsProximasAcoesPossiveis.Add("TrafTrasNoAr");
            idsProximasAcoesPossiveis.Add("TrafNoAr");
            idsProximasAcoesPossiveis.Add("PuloParedeDaDireita");
            idsProximasAcoesPossiveis.Add("PuloParedeDaEsquerda");
            return idsProximasAcoesPossiveis;
        }

        protected override void OnInicializar()
        {
            // EstaNoChao is read before it is cleared below, so the spark depends on whether the
            // jump started on the ground or in the air.
            if (personagem.EstaNoChao)
                telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
            else
                telaLuta.InserirSpark(new PuloParede(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;
            float impulsoHorizontalFinal = ImpulsoHorizontal;
            // Moving in the facing direction multiplies the impulse. With ImpulsoHorizontal 4 and
            // MultiplicadorDash 1.5, facing right at Velocidade.X 3 gives 6, while standing still
            // or moving backward keeps 4.
            if ((personagem.ViradoParaDireita && personagem.Velocidade.X > 0) || (!personagem.ViradoParaDireita && personagem.Velocidade.X < 0))
                impulsoHorizontalFinal *= MultiplicadorDash;
            personagem.AplicarFisica(impulsoHorizontalFinal, ImpulsoVertical, 0f, 0f, 0f, Gravidade, true);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            // The check runs after physics, so on the landing frame Y can already be past
            // AlturaChao; this state does not clamp it.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
