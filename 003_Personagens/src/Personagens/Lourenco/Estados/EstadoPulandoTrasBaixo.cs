/*
 * Runs a low backward jump. On entry the character is controllable and airborne. It gets an
 * impulse and gravity from the constants table, with a larger horizontal push when it was already
 * moving backward. A jump spark and a sound are also added. Each update advances physics until the
 * character reaches the floor. It then switches to "Pousando" with a landing spark and sound. The
 * air actions listed stay available during the whole jump.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoPulandoTrasBaixo : EstadoPersonagem
    {
        public EstadoPulandoTrasBaixo(Personagem personagem)
            : base("PulandoTrasBaixo", "PuloLeve", personagem)
        {
        }

        private float Gravidade
        {
            get
            {
                return Constantes.Lourenco.Float("PulandoTrasBaixo.Gravidade");
            }
        }

        private float ImpulsoHorizontal
        {
            get
            {
                return Constantes.Lourenco.Float("PulandoTrasBaixo.ImpulsoHorizontal");
            }
        }

        private float ImpulsoVertical
        {
            get
            {
                return Constantes.Lourenco.Float("PulandoTrasBaixo.ImpulsoVertical");
            }
        }

        private float MultiplicadorDash
        {
            get
            {
                return Constantes.Lourenco.Float("PulandoTrasBaixo.MultiplicadorDash");
            }
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                {
                    "Especial1NoAr",
                    "TrafBaixoNoAr",
                    "TrafFrenteNoAr",
                    "TrafTrasNoAr",
                    "TrafNoAr",
                    "PuloParedeDaDireita",
                    "PuloParedeDaEsquerda",
                    "DefenderNoAr",
                };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;

            var impulsoHorizontal = this.ImpulsoHorizontal;
            // A velocity against the facing means the character is already moving backward, for
            // example from a back dash. Facing right with velocity X -3, or facing left with +3,
            // multiplies the push by MultiplicadorDash.
            if ((this.personagem.ViradoParaDireita && this.personagem.Velocidade.X < 0) ||
                (!this.personagem.ViradoParaDireita && this.personagem.Velocidade.X > 0))
            {
                impulsoHorizontal *= this.MultiplicadorDash;
            }

            // Gravidade is passed with the impulse. The arc then comes only from AtualizarFisica
            // in Update.
            this.personagem.AplicarFisica(impulsoHorizontal, this.ImpulsoVertical, 0, 0, 0, this.Gravidade, true);
            this.telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            // Y below AlturaChao means the character is still in the air, because Y grows toward
            // the floor.
            if (this.personagem.Posicao.Y < this.cenario.AlturaChao)
            {
                return; 
            }

            // The state switches before the spark is created, so the Pouso spark reads the
            // character as it is after "Pousando" starts.
            this.personagem.ControladorEstados.TrocarEstado("Pousando");
            this.telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
